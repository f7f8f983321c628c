package ${PackageName};

import org.springframework.boot.SpringApplication;
import org.springframework.boot.autoconfigure.SpringBootApplication;

/**
 * @author ${Author}
 */
@SpringBootApplication
public class ${ArtifactId}Application {

    public static void main(String[] args) {
        SpringApplication.run(${ArtifactId}Application.class, args);
    }
}
